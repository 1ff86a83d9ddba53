/*
 * Represents a set of document units evaluated in a context. Its four unit properties hold no
 * state of their own: each reads and writes the same-named property of its definition. Create
 * builds a new definition under a parent's definition and evaluates it in the parent's context.
 * CreateOccurrence wraps this evaluation in a DocumentUnitsOcc for a given instance.
 */
using OblaLio.Numeric;

namespace OblaLio
{
    public class DocumentUnits : ObjectUnits, IDocumentUnits
    {
        public static IDocumentUnits Create(IDocumentSettings parent, IUnits units, IUnits alternateUnits, IUnits unitsSecondary, IUnits alternateUnitsSecondary)
        {
            Argument.IsNotNull("parent", parent);
            // When the parent is an occurrence, the definition and evaluation are built against
            // its master, and the result is mapped back to the matching occurrence before
            // returning. A parent that is not an occurrence is used as is.
            IDocumentSettingsOcc occParent = parent as IDocumentSettingsOcc;
            if (occParent != null)
                parent = occParent.Master;
            // The new definition is attached to the parent's definition, and GetEvaluation then
            // gives its evaluation in the parent's context.
            DocumentUnitsDef def = new DocumentUnitsDef(parent.Definition, units, alternateUnits, unitsSecondary, alternateUnitsSecondary);
            IDocumentUnits result = def.GetEvaluation(parent.Context);
            if (occParent != null)
                result = occParent.GetEquivalentOccurrence(result);
            return result;
        }

        protected internal DocumentUnits(IEvalContext context, IDocumentUnitsDef def)
            : base(context, def)
        {
        }

        public IMoniker<IDocumentUnits> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDocumentUnits>(sourceContext);
        }

        public IMoniker<IDocumentUnits> Moniker
        {
            get { return GetMoniker<IDocumentUnits>(Context); }
        }

        public IDocumentUnitsDef Definition
        {
            get { return (IDocumentUnitsDef)base.Definition; }
        }

        public IDocumentSettings Parent
        {
            get { return (IDocumentSettings)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// An occurrence pairs the given instance with this evaluation as its original.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DocumentUnitsOcc(instance, this);
        }

        /// <summary>
        /// Setting a unit property writes straight into Definition, so later reads of Definition
        /// see the change.
        /// </summary>
        public override IUnits Units
        {
            get { return Definition.Units; }
            set { Definition.Units = value; }
        }

        public override IUnits AlternateUnits
        {
            get { return Definition.AlternateUnits; }
            set { Definition.AlternateUnits = value; }
        }

        public override IUnits UnitsSecondary
        {
            get { return Definition.UnitsSecondary; }
            set { Definition.UnitsSecondary = value; }
        }

        public override IUnits AlternateUnitsSecondary
        {
            get { return Definition.AlternateUnitsSecondary; }
            set { Definition.AlternateUnitsSecondary = value; }
        }

        protected override StringFormat StringFormat
        {
            get
            {
                // Only the primary and alternate units are added, each only when non-null. With no
                // units set, the result is the base format unchanged.
                StringFormat format = base.StringFormat;
                if (Units != null)
                    format.AddProperty("Units", Units);
                if (AlternateUnits != null)
                    format.AddProperty("AlternateUnits", AlternateUnits);
                return format;
            }
        }

        /// <summary>
        /// This object is already a document-units evaluation, so both accessors return it
        /// directly.
        /// </summary>
        public IDocumentUnits GetUnitsEval
        {
            get { return this; }
        }

        public IDocumentUnits DemandUnitsEval
        {
            get { return this; }
        }
    }
}
