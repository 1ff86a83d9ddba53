/*
 * Connects a part to its sheet-metal parameters: thickness, inner bend radius, k-factor, bend
 * table and flatten form. Create builds a SheetMetalBehaviorDef on the parent part's definition
 * and gets its evaluation in the part's context. GetBehavior finds an existing behavior as a child
 * of a folded part's master. Every parameter property reads and writes the definition, so the
 * evaluation keeps no values of its own and InnerRadius is worked out on each read. Two static
 * helpers turn the user settings' defaults into the types used here.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public class SheetMetalBehavior : Evaluation, ISheetMetalBehavior
    {
        /// <summary>
        /// Reads the default inner radius value type from the user settings. A ratio yields a
        /// Relative definition from the default ratio, while the absolute case and any other value
        /// yield an Absolute definition from the default radius.
        /// </summary>
        public static ValueDefinition GetInnerRadiusFromSettings(SheetMetalSettings.ValueType innerRadiusValueType)
        {
            switch (UserSettings.Default.SheetMetalSettings.DefaultInnerBendRadiusValueType)
            {
                case SheetMetalSettings.ValueType.Ratio:
                   return new ValueDefinition(UserSettings.Default.SheetMetalSettings.DefaultInnerBendRadiusRatio, ValueDefinition.ValueType.Relative);
                case SheetMetalSettings.ValueType.AbsoluteValue:
                    return new ValueDefinition(UserSettings.Default.SheetMetalSettings.DefaultInnerBendRadius,   ValueDefinition.ValueType.Absolute);
                default:
                 return new ValueDefinition(UserSettings.Default.SheetMetalSettings.DefaultInnerBendRadius, ValueDefinition.ValueType.Absolute);
            }
        }

        /// <summary>
        /// Maps the settings' default k-factor type onto KFactorType, falling back to Variable for
        /// any value not listed.
        /// </summary>
        public static KFactorType ConvertKFactorTypeFromSettings(SheetMetalSettings.KFactorType kFactorType)
        {
            switch (UserSettings.Default.SheetMetalSettings.DefaultKFactorType)
            {
                case SheetMetalSettings.KFactorType.Variable:
                    return KFactorType.Variable;
                case SheetMetalSettings.KFactorType.Constant:
                    return KFactorType.Constant;
                default:
                    return KFactorType.Variable;
            }
        }

        public static ISheetMetalBehavior Create(IPart parent,
                                                 double thickness,
                                                 ValueDefinition innerRadiusDefinition,
                                                 string bendTable,
                                                 KFactorType kFactorType,
                                                 double kFactor)

        {
            // Checked before parent.Definition and parent.Context are read below.
            Argument.IsNotNull("parent", parent);
            // The argument order differs from Create's own parameters, and the flatten form is
            // always set to Outline.
            var def = new SheetMetalBehaviorDef(parent.Definition,
                                                thickness,
                                                innerRadiusDefinition,
                                                kFactorType,
                                                kFactor,
                                                bendTable,
                                                FlattenFormType.Outline);
            // The behavior is obtained as the evaluation of the new definition in the parent's
            // context rather than constructed directly.
            return def.GetEvaluation(parent.Context);

        }

        protected internal SheetMetalBehavior(IEvalContext context, ISheetMetalBehaviorDef def)
            : base(context, def)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Returns null for every instance, so behaviors produce no occurrences.
            return null;
        }

        public IMoniker<ISheetMetalBehavior> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalBehavior>(sourceContext);
        }

        public IMoniker<ISheetMetalBehavior> Moniker
        {
            get { return this.GetMoniker<ISheetMetalBehavior>(this.Context); }
        }

        public ISheetMetalBehaviorDef Definition
        {
            get { return (ISheetMetalBehaviorDef)base.Definition; }
        }

        /// <summary>
        /// The new modifier hides the inherited member instead of overriding it, so a call through
        /// a base-typed reference does not reach this declaration. Both accessors pass straight to
        /// base.
        /// </summary>
        new public IEvaluation Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        new public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public static ISheetMetalBehavior GetBehavior(IPart part)
        {
            // Without the sheet-metal license no behavior is returned, even for a folded part.
            if( !License.Instance.SheetMetal )
                return null;
            if (part == null)
                return null;
            if (part.Type != PartType.SheetMetalFolded)
                return null;
            // The search runs on the master, so an occurrence finds the behavior stored on its
            // master. Only the first child behavior is returned, or null if there is none.
            var master = Occurrence.GetMaster<IPart>(part);
            foreach (var behavior in master.GetChildren<ISheetMetalBehavior>())
            {
                return behavior;
            }
            return null;
        }

        public static ISheetMetalBehavior GetBehavior(IEvaluation eval)
        {
            if( !License.Instance.SheetMetal )
                return null;
            if (eval == null)
                return null;
            // Climbs to the nearest part, or takes the evaluation itself if it is a part, then
            // applies the part-based lookup.
            var part = eval.GetParentOrSelf<IPart>();
            if (part == null)
                return null;
            return GetBehavior(part);
        }


        /// <summary>
        /// The part thickness
        /// </summary>
        public double Thickness
        {
            get { return Definition.Thickness; }
            // Changing thickness also changes InnerRadius when the radius definition is Relative.
            set { Definition.Thickness = value; }
        }

        /// <summary>
        /// The inner bend radius
        /// </summary>
        public double InnerRadius
        {
            get
            {
                var ir = this.Definition.InnerRadiusDefinition;
                // For example, thickness 2.0 with a Relative value of 1.5 gives 3.0, and an
                // Absolute value of 1.5 gives 1.5 whatever the thickness. Unknown types give 0.0.
                switch (ir.Type)
                {
                    case ValueDefinition.ValueType.Absolute:
                        return ir.Value;
                    case ValueDefinition.ValueType.Relative:
                        return Definition.Thickness * ir.Value;
                    default:
                        return 0.0;
                }
            }
        }

        /// <summary>
        /// The inner bend radius definition
        /// </summary>
        public ValueDefinition InnerRadiusDefinition
        {
            get { return Definition.InnerRadiusDefinition; }
            set { Definition.InnerRadiusDefinition = value; }
        }

        /// <summary>
        /// The k-factor type
        /// </summary>
        public KFactorType KFactorType
        {
            get { return Definition.KFactorType; }
            set { Definition.KFactorType = value; }
        }

        /// <summary>
        /// The k-factor
        /// </summary>
        public double KFactor
        {
            get { return Definition.KFactor; }
            set { Definition.KFactor = value; }
        }

        /// <summary>
        /// The bend table
        /// </summary>
        public string BendTable
        {
            get { return Definition.BendTable; }
            set { Definition.BendTable = value; }
        }

        /// <summary>
        /// The flatten form type (denotes how to flatten bends)
        /// </summary>
        public FlattenFormType FlattenFormType
        {
            get { return Definition.FlattenFormType; }
            set { Definition.FlattenFormType = value; }
        }
    }
}
