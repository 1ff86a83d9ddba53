#pragma warning disable 1591
using System.Linq;
using ApolloAdapter;
using OblaLio.Api.V19;
using OblaLio.PhysicsUnits;

namespace OblaLio
{
    /// <summary>
    /// Evaluation-side view of the document's physics units; the values live in the definition
    /// attached to the design's root part.
    /// </summary>
    public class DocumentPhysicsUnits : Evaluation, IDocumentPhysicsUnits
    {
        /// <inheritdoc />
        public static IDocumentPhysicsUnits GetDocumentUnits(IDocument document)
        {
            // Returns null when the root part has no units child yet; use DemandUnits to create
            // one.
            Argument.IsNotNull(nameof(document), document);

            var context = DocManager.Instance.GetContext(document);
            var root = Design.GetDesign(context).RootPart;
            var units = root.GetChildren<IDocumentPhysicsUnits>().FirstOrDefault();
            return units;
        }

        /// <inheritdoc />
        public static IDocumentPhysicsUnits DemandUnits(IEvalContext evalContext, bool isMetric)
        {
            var root = Design.GetDesign(evalContext).RootPart;
            var units = root.GetChildren<IDocumentPhysicsUnits>().FirstOrDefault();
            if (units != null)
            {
                return units;
            }

            var def = new DocumentPhysicsUnitsDef(root.Definition, isMetric);
            // A new evaluation is built directly around the new definition rather than through
            // GetEvaluation.
            return new DocumentPhysicsUnits(evalContext, def);
        }

        /// <inheritdoc />
        public static IDocumentPhysicsUnits DemandUnits(IDocument document)
        {
            Argument.IsNotNull(nameof(document), document);

            var context = DocManager.Instance.GetContext(document);
            var docUnits = DocumentUnitHelper.GetDocumentUnits(context);
            // New units follow the metric or imperial system of the document's length units.
            return DemandUnits(context, docUnits.Units.IsMetric);
        }

        protected internal DocumentPhysicsUnits(IEvalContext context, IDocumentPhysicsUnitsDef def) : base(context, def)
        {
        }

        /// <summary>
        /// The same unit in the other enumeration, by name: the definition stores the physics units' own codes,
        /// which differ from UnitsNet's numbers for force and pressure.
        /// </summary>
        internal static TUnit ByName<TUnit>(System.Enum unit) where TUnit : struct
        {
            return (TUnit)System.Enum.Parse(typeof(TUnit), unit.ToString());
        }

        public new IPart Parent
        {
            get => (IPart)base.Parent;
            set => base.Parent = value;
        }

        public override sealed IOccurrence CreateOccurrence(IInstance instance) => null; // 1.2.1 Not supported yet

        public new IMoniker<IDocumentPhysicsUnits> GetTargetMoniker(IEvalContext sourceContext) =>
            base.GetMoniker<IDocumentPhysicsUnits>(sourceContext);

        public new IMoniker<IDocumentPhysicsUnits> Moniker => base.GetMoniker<IDocumentPhysicsUnits>(Context);

        public new IDocumentPhysicsUnitsDef Definition => (IDocumentPhysicsUnitsDef)base.Definition;

        public new IDocumentPhysicsUnitsDef DeletedDefinition => (IDocumentPhysicsUnitsDef)base.DefinitionEvenIfDeleted;

        /// <summary>
        /// Gets or sets the type of the speedUnit unit.
        /// </summary>
        public UnitsNet.Units.SpeedUnit SpeedUnit
        {
            get => ByName<UnitsNet.Units.SpeedUnit>(Definition.SpeedUnit);
            set => Definition.SpeedUnit = ByName<SpeedUnit>(value);
        }

        /// <summary>
        /// Gets or sets the type of the unit for Force.
        /// </summary>
        public UnitsNet.Units.ForceUnit ForceUnit
        {
            get => ByName<UnitsNet.Units.ForceUnit>(Definition.ForceUnit);
            set => Definition.ForceUnit = ByName<ForceUnit>(value);
        }

        /// <summary>
        /// Gets or sets the type of the unit for Pressure.
        /// </summary>
        public UnitsNet.Units.PressureUnit PressureUnit
        {
            get => ByName<UnitsNet.Units.PressureUnit>(Definition.PressureUnit);
            set => Definition.PressureUnit = ByName<PressureUnit>(value);
        }

        /// <summary>
        /// Gets or sets the units to be used for temperature.
        /// </summary>
        public UnitsNet.Units.TemperatureUnit TemperatureUnit
        {
            get => ByName<UnitsNet.Units.TemperatureUnit>(Definition.TemperatureUnit);
            set => Definition.TemperatureUnit = ByName<TemperatureUnit>(value);
        }

        /// <summary>
        /// Gets or sets the type of the unit for Heat Flux (Watts over Length^2).
        /// </summary>
        public UnitsNet.Units.HeatFluxUnit HeatFluxUnit
        {
            get => ByName<UnitsNet.Units.HeatFluxUnit>(Definition.HeatFluxUnit);
            set => Definition.HeatFluxUnit = ByName<HeatFluxUnit>(value);
        }
    }
}
#pragma warning restore 1591
